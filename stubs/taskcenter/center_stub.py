#!/usr/bin/env python3
"""Stand-in for the cloud task center, on loopback (a server that commands other machines is not
rebuilt). It issues one session, keeps uploaded tasks and their queues in memory, hands each queue
entry to nodes until it has as many results as its executeCount, stores the results, lists task names and results, and replies to an upload
with 1 (success), 2 (session invalid) or 3 (no points left).
Usage: center_stub.py PORT
"""
import json
import sys
import uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from threading import Lock

USER = {'userId': '1', 'sessionId': uuid.uuid4().hex}
state = {'points': 1000, 'tasks': [], 'queues': [], 'results': []}
lock = Lock()


def upload(task):
    if task.get('sessionId') != USER['sessionId']:
        return '2'
    queues = task.get('taskQueues') or []
    if len(queues) > state['points']:
        return '3'
    state['points'] -= len(queues)
    task_id = len(state['tasks']) + 1
    state['tasks'].append({'taskId': task_id, 'taskName': task['taskName'], 'applicationId': task['applicationId'], 'userId': task['userId']})
    for queue in queues:
        state['queues'].append({'taskQueueId': len(state['queues']) + 1, 'taskId': task_id, 'applicationId': task['applicationId'],
                                'customDatasStr': queue['customDatasStr'], 'left': queue.get('executeCount', 1)})
    return '1'


def hand_out(ask):
    datas = []
    for queue in state['queues']:
        if queue['applicationId'] == ask['applicationId'] and queue['left'] > 0 and len(datas) < 10:
            datas.append({'taskQueueId': queue['taskQueueId'], 'customDatasStr': queue['customDatasStr']})
    return {'datas': datas}


def result(done):
    queue = next((q for q in state['queues'] if q['taskQueueId'] == done['taskQueueId']), None)
    if queue is None:
        return '0'
    queue['left'] -= 1
    state['results'].append({'taskQueueId': queue['taskQueueId'], 'taskId': queue['taskId'], 'result': done['result']})
    return '1'


def names(ask):
    return {'taskNameList': [{'taskId': t['taskId'], 'taskName': t['taskName']} for t in state['tasks']
                             if t['userId'] == ask['userId'] and t['applicationId'] == ask['applicationId']]}


def results(ask):
    found = [{'taskQueueId': r['taskQueueId'], 'result': r['result']} for r in state['results'] if r['taskId'] == ask['taskId']]
    start = (ask['pageIndex'] - 1) * ask['pageSize']
    return {'taskExecuteResults': found[start:start + ask['pageSize']]}


ROUTES = {'/user/session': lambda ask: USER, '/task/upload': upload, '/task/queue': hand_out,
          '/task/result': result, '/task/names': names, '/task/results': results}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        if self.path not in ROUTES:
            self.send_error(404)
            return
        ask = json.loads(self.rfile.read(int(self.headers.get('Content-Length', 0))) or b'{}')
        with lock:
            reply = ROUTES[self.path](ask)
        data = (reply if isinstance(reply, str) else json.dumps(reply, ensure_ascii=False)).encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
